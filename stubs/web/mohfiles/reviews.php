<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in: the map review feed. -->
<Reviews>
  <Gametypes>
    <Team-Match>
      <Review>
        <Title>Stand-in Streets</Title>
        <Reviewer>Stand-in Reviewer</Reviewer>
        <MapName>stand_review</MapName>
        <File>zzz_stand_review.pk3</File>
        <Text>Tight streets and quick rounds.</Text>
        <Author>Street Mapper</Author>
        <Scoring>
          <Texturing>8</Texturing>
          <Lighting>7</Lighting>
          <Architecture>8</Architecture>
          <Performance>9</Performance>
          <Flow>8</Flow>
          <Fun>9</Fun>
          <Theme>7</Theme>
          <Creativity>8</Creativity>
          <Scripting>6</Scripting>
          <Overall>8</Overall>
        </Scoring>
      </Review>
      <Review>
        <Title>Stand-in Custom One</Title>
        <Reviewer>Stand-in Reviewer</Reviewer>
        <MapName>stand_custom1</MapName>
        <File>zzz_stand_custom1.pk3</File>
        <Text>A plain first map.</Text>
        <Author>Custom Mapper</Author>
        <Scoring>
          <Texturing>5</Texturing>
          <Lighting>4</Lighting>
          <Architecture>5</Architecture>
          <Performance>6</Performance>
          <Flow>5</Flow>
          <Fun>5</Fun>
          <Theme>4</Theme>
          <Creativity>5</Creativity>
          <Scripting>3</Scripting>
          <Overall>5</Overall>
        </Scoring>
      </Review>
    </Team-Match>
    <Objective-Based>
      <Review>
        <Title>Stand-in Bridge</Title>
        <Reviewer>Stand-in Reviewer</Reviewer>
        <MapName>stand_review_obj</MapName>
        <File>zzz_stand_review_obj.pk3</File>
        <Text>Hold the bridge until the charges are set.</Text>
        <Author>Bridge Mapper</Author>
        <Scoring>
          <Texturing>9</Texturing>
          <Lighting>8</Lighting>
          <Architecture>9</Architecture>
          <Performance>7</Performance>
          <Flow>9</Flow>
          <Fun>9</Fun>
          <Theme>9</Theme>
          <Creativity>8</Creativity>
          <Scripting>9</Scripting>
          <Overall>9</Overall>
        </Scoring>
      </Review>
    </Objective-Based>
  </Gametypes>
</Reviews>
